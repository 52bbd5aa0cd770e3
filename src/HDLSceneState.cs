/*
 * Runs one at-bat of a baseball scene as a queued state machine that is driven once per frame.
 * SetSceneState only enqueues a request. Update applies every queued request at the start of the
 * next frame: it runs the old state's exit handler, records the previous state, runs the new
 * state's enter handler, and then runs the per-frame handler of whatever state is current. Most
 * handlers share m_StateTimer: enter sets Active, update adds Time.deltaTime and calls back into
 * the HDLHitScene on a tap or a timeout, and exit clears Active. A watchdog timer started in
 * ePS_INITIALIZE logs and reactivates m_StateTimer when certain states last longer than 10 s.
 * Initialize must run before Update or SetPitcherMode, because those use m_SceneManager and the
 * timers it creates.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HDLSceneState : SceneState2
{
	/// <summary>
	/// Ids accepted by GetClassObject. eHLCO_TIMER, the only member, maps to m_StateTimer.
	/// </summary>
	public enum HLCLASS_OBJECT
	{
		eHLCO_TIMER,
	}
	
	const float m_cfBallPickerStartPos = 0.84f;         // pitcher pickercontrol start position
	
	HDLHitScene     m_SceneManager;
	/// <summary>
	/// The applied state whose per-frame handler runs. It changes only inside Update, when queued
	/// requests are drained, and never directly in SetSceneState.
	/// </summary>
	PITCHER_SCENESTATE	m_SceneState;
	/// <summary>
	/// The state that was current before the latest transition. In this class it is read only by
	/// the watchdog log message.
	/// </summary>
	PITCHER_SCENESTATE	m_PrevSceneState;
	/// <summary>
	/// Main per-state timer shared by nearly every state. Enter handlers set Active, update
	/// handlers advance Time and compare it against per-state limits, and exit handlers clear
	/// Active. GetClassObject also hands it out.
	/// </summary>
	public  CustomTimer	m_StateTimer;
	/// <summary>
	/// Measures how long a hit ball exists during ePS_USER_CONTROL_WAIT. Reaching 10 s ends that
	/// wait early.
	/// </summary>
	public  CustomTimer	m_SkipTimer;

	/// <summary>
	/// Drives the once-per-second lineup focus refresh. Active is set on entering ePS_LINEUP and
	/// cleared only on leaving ePS_LINEUP_3, so it spans all three lineup states.
	/// </summary>
	public  CustomTimer m_StateTimer2;

    /// <summary>
    /// Watchdog timer. Its Time is zeroed on every transition, so it measures how long the current
    /// state has lasted.
    /// </summary>
    public CustomTimer m_StateCheckerTimer;

	/// <summary>
	/// Requested states that are not yet applied. SetSceneState adds to it and Update empties it in
	/// FIFO order.
	/// </summary>
	private Queue<PITCHER_SCENESTATE> m_StateMsgQueue;

	int				m_LastCount;

	/// <summary>
	/// Cleared on entering Prepare, StealBase and Throw. While it is false, dead-ball detection and
	/// batter auto tracking stay live, and ThrowEnd may play a batter reaction.
	/// </summary>
	bool			m_bHit;
	/// <summary>
	/// Read on entering Prepare to decide on the bad-release tutorial, and cleared on entering
	/// Visual. It is set from outside through isBadRelease.
	/// </summary>
	bool			m_bBadRelease;

	
	/// <summary>
	/// Reset to NONE on entering Prepare and StealBase. OnEnterThrow reads it to choose the
	/// bunt-ready pose over the normal ready pose.
	/// </summary>
	private HDLS_HITTER_MODE	m_eCurHitterMode;
	private HDLS_PITCHER_MODE	m_eCurPitcherMode;

    /// <summary>
    /// The queue is created here rather than in Initialize, so SetSceneState can already accept
    /// requests before Initialize runs.
    /// </summary>
    public HDLSceneState() : base()
    {
		m_StateMsgQueue = new Queue<PITCHER_SCENESTATE>();
	}

    ~HDLSceneState()
    {
    }

    public bool isHit
    {
        get{
            return m_bHit;
        }
        set{
            m_bHit = value;
        }
    }

    public bool isBadRelease
    {
        get{
            return m_bBadRelease;
        }
        set{
            m_bBadRelease = value;
        }
    }

    public HDLS_HITTER_MODE CurHitterMode()				{ return m_eCurHitterMode;		}
	public void				SetHitterMode(HDLS_HITTER_MODE eMode)	
	{ 
		m_eCurHitterMode = eMode;
	}

	public HDLS_PITCHER_MODE CurPitcherMode()			{ return m_eCurPitcherMode;		}
	/// <summary>
	/// Setting NONE also hides the batting area, which needs m_SceneManager from Initialize. Any
	/// other mode leaves the batting area as it is.
	/// </summary>
	public void				SetPitcherMode(HDLS_PITCHER_MODE eMode)	
	{
		m_eCurPitcherMode = eMode;
		if(m_eCurPitcherMode == HDLS_PITCHER_MODE.eHDLS_PM_NONE)
		{
			m_SceneManager.m_SceneUI.SetActiveBattingArea(false);
		}
	}

	/* override */public override bool Initialize( ClassObject obj )
    {
        // obj must be an HDLHitScene. The as-cast yields null for anything else, and almost every
        // handler dereferences m_SceneManager. The method reports success regardless.
        m_SceneManager = obj as HDLHitScene;

		m_StateTimer	= new CustomTimer();
		m_StateTimer2	= new CustomTimer();
		m_SkipTimer		= new CustomTimer();
        m_StateCheckerTimer = new CustomTimer();
        return true;
    }

    /* override */
    public override void Destroy()
    {
    }

    /* override */
    public override ClassObject GetClassObject( int classObject )
    {
        // Only eHLCO_TIMER is recognised. Every other id returns null.
        switch ( classObject )
        {
            case (int)HLCLASS_OBJECT.eHLCO_TIMER:   return m_StateTimer;
        }
        return null;
    }

    /// <summary>
    /// True when the current ball type id equals 1000000, or when the pitch release compares below
    /// eBPP_RELEASE_GOOD. A fixed picker sits at the pitch's final position and shows a shrinking
    /// strike gauge instead of sliding in from an offset.
    /// </summary>
    private bool IsFixedStrikePicker()
    {
        if(m_SceneManager.GetCurrBallTypeID() == 1000000)
            return true;
        else
        {
            if( m_SceneManager.GetCurPitchRelease() < BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD )
                return true;
            else
                return false;
        }
    }

    /* override */
    public override void Update()
    {
		// The watchdog counts while the current state lasts. For example, entering ePS_THROWEND
		// and staying there makes Time pass 10 s. If the state is in the checked list, one line is
		// logged and m_StateTimer is reactivated. Time is then zeroed, so a state that stays stuck
		// is reported again every 10 s.
		if(m_StateCheckerTimer.Active){
			m_StateCheckerTimer.Time	+= Time.deltaTime;
			if(m_StateCheckerTimer.Time	> 10f){
				m_StateCheckerTimer.Time	= 0f;
				if(IsCheckStateList()){
					// The log captures the previous and current state, whether the state timer is
					// running, the pending queue length and the camera type. That is enough to
					// tell a stalled timer from a missing transition request.
					string szLog	= string.Format("HDLSTATE NOT EXIT -------- PREV_S : {0} CUR_S : {1} STATETIMER ACTIVE : {2} STATEQUEUE CNT : {3} CAMERA : {4}", m_PrevSceneState, m_SceneState, m_StateTimer.Active, m_StateMsgQueue.Count,m_SceneManager.m_CameraManager.GetCurrCameraType());
					GlobalData.GetLevelManager().ReportLogFile(szLog);
					// This uses the same state list as IsCheckStateList, so in this call it always
					// reactivates m_StateTimer. The update handlers that guard on Active then
					// start counting again.
					ResetStateTimer();
				}
			}
		}

		// Every queued request is applied in one frame. Intermediate states get their enter and
		// exit handlers but no per-frame update. A request queued from inside an enter handler is
		// applied in this same loop, because the condition rechecks Count.
		if(m_StateMsgQueue.Count > 0){
			PITCHER_SCENESTATE eNextState	= PITCHER_SCENESTATE.ePS_NONE;
			do{
				eNextState	= m_StateMsgQueue.Dequeue();
				
				// ePS_NONE has no exit work, so the first transition of the scene skips OnExit.
				if(m_SceneState != PITCHER_SCENESTATE.ePS_NONE)
				{
					OnExit();
				}
				
				m_PrevSceneState= m_SceneState;
				m_SceneState    = eNextState;
				
				// Zeroing here restarts the watchdog's 10 s window for the new state.
				m_StateCheckerTimer.Time	= 0f;
				// OnEnter dispatches on m_SceneState, so it must come after the assignment above.
				OnEnter(0);
			}while(m_StateMsgQueue.Count !=  0);
		}

        // ePS_THROWMOTION and ePS_CALC_OUT have no per-frame handler, and ePS_HIT does nothing
        // here. ePS_TURN_END_WAIT runs the bunt-out timer.
        switch ( m_SceneState )
        {
            case PITCHER_SCENESTATE.ePS_NONE:                       break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:                 break;
            
            case PITCHER_SCENESTATE.ePS_LINEUP:				        OnFUpdateLineUp();              break;
            case PITCHER_SCENESTATE.ePS_LINEUP_2:                   OnFUpdateLineUp2();             break;
		    case PITCHER_SCENESTATE.ePS_LINEUP_3:                   OnFUpdateLineUp3();             break;
			
            case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION:            OnFUpdateDefencePosition();     break;
            case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION:           OnFUpdateBatterAdmission();     break;
            case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION:          OnFUpdatePitcherAdmission();    break;
            case PITCHER_SCENESTATE.ePS_STEAL_BASE:                 OnFUpdateStealBase();           break;
            case PITCHER_SCENESTATE.ePS_PREPARE:                    OnFUpdatePrepare();             break;  //&&& PREPARE
            case PITCHER_SCENESTATE.ePS_PREDICTION:                 OnFUpdatePredict();             break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:                OnFUpdateThrowCount();          break;  //&&& pitch gauge
            case PITCHER_SCENESTATE.ePS_THROW:                      OnFUpdateThrow();               break;
            case PITCHER_SCENESTATE.ePS_THROWEND:                   OnFUpdateThrowEnd();            break;
            case PITCHER_SCENESTATE.ePS_HIT:                        break;
            case PITCHER_SCENESTATE.ePS_FOUL_BALL:                  OnFUpdateFoulBall();            break;
            case PITCHER_SCENESTATE.ePS_SCORE:                      OnFUpdateScore();               break;
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:                  OnFUpdateBallDead();            break;
            case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT:      	OnFUpdateUserControlWait();     break;
            case PITCHER_SCENESTATE.ePS_VISUAL:                     OnFUpdateVisual();              break;
            case PITCHER_SCENESTATE.ePS_TURN_END:                   OnFUpdateTurnEnd();             break;
            case PITCHER_SCENESTATE.ePS_GAME_RESULT:                OnFUpdateGameResult();          break;
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:              OnFUpdateBuntOut();             break;
            case PITCHER_SCENESTATE.ePS_GROUND:                     OnFUpdateGround();              break;
            case PITCHER_SCENESTATE.ePS_DEAD_BALL:               	OnFUpdateDeadBall();            break;
            case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE:              OnFUpdateHomeRunScene();        break;
            case PITCHER_SCENESTATE.ePS_INNING_CHANGE_DELAY:        OnFUpdatetInningChangeDelay();  break;
            case PITCHER_SCENESTATE.ePS_CALC_PITCHING:				OnFUpdateCalcPitching();		break;
        }
    }

    /* override */
    public override void SetSceneState( int state )
    {
        // The int is cast without a range check. A value outside the enum matches no case in the
        // enter, exit or update switches.
        PITCHER_SCENESTATE eState = (PITCHER_SCENESTATE)state;

        // While the applied state is ePS_INNING_CHANGE_DELAY, only ePS_VISUAL requests are kept
        // and any other request is dropped without notice. The check uses the applied state, not
        // the queue, so requests made after the delay is queued but before it is applied still get
        // through.
        if(m_SceneState == PITCHER_SCENESTATE.ePS_INNING_CHANGE_DELAY && eState != PITCHER_SCENESTATE.ePS_VISUAL)
            return;

        // The request takes effect at the start of the next Update. Duplicate requests are all
        // queued, and each one causes a full exit and enter of that state.
        m_StateMsgQueue.Enqueue(eState);

		Debug.Log(" SetSceneState " + eState.ToString());
    }

    /* override */
    public override int GetSceneState()
    {
        return (int)m_SceneState;
    }

    /* override */
    public override void OnEnter( int lastScene )
    {
        // lastScene is never read. Update has already stored the new state in m_SceneState before
        // calling this.
        switch ( m_SceneState )
        {
            case PITCHER_SCENESTATE.ePS_NONE:                       break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:                 OnEnterInitiaize();             break;
            case PITCHER_SCENESTATE.ePS_LINEUP:				        OnEnterLineUp();                break;
            case PITCHER_SCENESTATE.ePS_LINEUP_2:                   OnEnterLineUp2();               break;
		    case PITCHER_SCENESTATE.ePS_LINEUP_3:                   OnEnterLineUp3();               break;
            case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION:           OnEnterDefencePosition();       break;
            case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION:           OnEnterBatterAdmission();       break;
            case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION:          OnEnterPitcherAdmission();      break;
            case PITCHER_SCENESTATE.ePS_STEAL_BASE:                 OnEnterStealBase();             break;
            case PITCHER_SCENESTATE.ePS_PREPARE:                    OnEnterPrepare();               break;
            case PITCHER_SCENESTATE.ePS_PREDICTION:                 OnEnterPrediction();            break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:                OnEnterThrowCount();            break;
            case PITCHER_SCENESTATE.ePS_THROWMOTION:				OnEnterThrowMotion();			break;
		    case PITCHER_SCENESTATE.ePS_THROW:                      OnEnterThrow();                 break;
            case PITCHER_SCENESTATE.ePS_THROWEND:                   OnEnterThrowEnd();              break;
            case PITCHER_SCENESTATE.ePS_HIT:                        break;
            case PITCHER_SCENESTATE.ePS_FOUL_BALL:                  OnEnterFoulBall();              break;
            case PITCHER_SCENESTATE.ePS_SCORE:                      OnEnterScore();                 break;
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:                  OnEnterBallDead();              break;
            case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT:      	OnEnterUserControlWait();       break;
            case PITCHER_SCENESTATE.ePS_VISUAL:                     OnEnterVisual();                break;
            case PITCHER_SCENESTATE.ePS_CALC_PITCHING:              OnEnterCalcPitching();          break;
            case PITCHER_SCENESTATE.ePS_CALC_OUT:                   OnEnterCalcOut();               break;
            case PITCHER_SCENESTATE.ePS_TURN_END:                   OnEnterTurnEnd();               break;
            case PITCHER_SCENESTATE.ePS_GAME_RESULT:                OnEnterGameResult();            break;
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:              OnEnterBuntOut();               break;
            case PITCHER_SCENESTATE.ePS_GROUND:                     OnEnterGround();                break;
            case PITCHER_SCENESTATE.ePS_DEAD_BALL:               	OnEnterDeadBall();              break;
            case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE:              OnEnterHomeRunScene();          break;
            case PITCHER_SCENESTATE.ePS_INNING_CHANGE_DELAY:        OnEnterInningChangeDelay();     break;
        }
    }

    /* override */
    public override void OnExit()
    {
        // Runs for every state, including states with no exit handler, before the state-specific
        // cleanup.
        m_SceneManager.ResetStickPressed();
        switch ( m_SceneState )
        {
            case PITCHER_SCENESTATE.ePS_NONE:                       break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:                 break;
            case PITCHER_SCENESTATE.ePS_LINEUP:				        OnExitLineUp();                 break;
            case PITCHER_SCENESTATE.ePS_LINEUP_2:                   OnExitLineUp2();                break;
		    case PITCHER_SCENESTATE.ePS_LINEUP_3:                   OnExitLineUp3();                break;
            case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION:           OnExitDefencePosition();        break;
            case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION:           OnExitBatterAdmission();        break;
            case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION:          OnExitPitcherAdmission();       break;
            case PITCHER_SCENESTATE.ePS_STEAL_BASE:                 OnExitStealBase();              break;
            case PITCHER_SCENESTATE.ePS_PREPARE:                    OnExitPrepare();                break;
            case PITCHER_SCENESTATE.ePS_PREDICTION:                 OnExitPrediction();             break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:                OnExitThrowCount();             break;
            case PITCHER_SCENESTATE.ePS_THROWMOTION:                break;
		    case PITCHER_SCENESTATE.ePS_THROW:                      OnExitThrow();                  break;
            case PITCHER_SCENESTATE.ePS_THROWEND:                   OnExitThrowEnd();               break;
            case PITCHER_SCENESTATE.ePS_HIT:                        break;
            case PITCHER_SCENESTATE.ePS_FOUL_BALL:                  break;
            case PITCHER_SCENESTATE.ePS_SCORE:                      OnExitScore();                  break;
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:                  break;
            case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT:      	break;
            case PITCHER_SCENESTATE.ePS_VISUAL:                     break;
            case PITCHER_SCENESTATE.ePS_CALC_PITCHING:              break;
            case PITCHER_SCENESTATE.ePS_CALC_OUT:                   break;
            case PITCHER_SCENESTATE.ePS_TURN_END:                   OnExitTurnEnd();                break;
            case PITCHER_SCENESTATE.ePS_GAME_RESULT:                break;
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:              break;
            case PITCHER_SCENESTATE.ePS_GROUND:                     OnExitGround();                 break;
            case PITCHER_SCENESTATE.ePS_DEAD_BALL:               	OnExitDeadBall();               break;
            case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE:              OnExitHomeRunScene();           break;
        }
    }


    #region SceneState check
    /// <summary>
    /// States watched for stalls. Staying in one of them for more than 10 s makes the watchdog in
    /// Update log the situation and reactivate m_StateTimer.
    /// </summary>
    private bool IsCheckStateList(){
        switch(m_SceneState ){
            case PITCHER_SCENESTATE.ePS_THROW:
            case PITCHER_SCENESTATE.ePS_THROWEND:
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:
            case PITCHER_SCENESTATE.ePS_FOUL_BALL:
            case PITCHER_SCENESTATE.ePS_VISUAL:
            case PITCHER_SCENESTATE.ePS_TURN_END:
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Must keep exactly the same case list as IsCheckStateList. The watchdog only calls this after
    /// that check passes. It only sets Active and leaves Time as it was.
    /// </summary>
    private void ResetStateTimer(){
        switch(m_SceneState ){
            case PITCHER_SCENESTATE.ePS_THROW:
            case PITCHER_SCENESTATE.ePS_THROWEND:
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:
            case PITCHER_SCENESTATE.ePS_FOUL_BALL:
            case PITCHER_SCENESTATE.ePS_VISUAL:
            case PITCHER_SCENESTATE.ePS_TURN_END:
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                m_StateTimer.Active	= true;
                break;
        }
    
    
    }
    #endregion


    /// <summary>
    /// Hides the strike picker, the strike gauge and the batting area, then starts the watchdog.
    /// Nothing in this class deactivates the watchdog again.
    /// </summary>
    private void OnEnterInitiaize()
    {
        m_SceneManager.OnEnterInitiaize();
		
		m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
        m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
        m_SceneManager.m_SceneUI.SetActiveBattingArea(false);

		m_StateCheckerTimer.Active	= true;
		m_StateCheckerTimer.Time	= 0f;
    }

    /// <summary>
    /// m_StateTimer2 is started here and keeps running through ePS_LINEUP_2 and ePS_LINEUP_3.
    /// </summary>
    private void OnEnterLineUp()
    {
        m_SceneManager.OnEnterLineUp();
        m_StateTimer.Active = true;
		m_StateTimer2.Active= true;
		
        m_LastCount         = -1;
    }
    private void OnExitLineUp()
    {
		m_StateTimer.Active	= false;
		m_SceneManager.OnExitLineUp();
    }
    private void OnEnterLineUp2()
    {
        m_SceneManager.OnEnterLineUp2();
		m_StateTimer.Active = true;
        m_LastCount         = -1;
    }
	
	private void OnEnterLineUp3()
    {
        m_SceneManager.OnEnterLineUp3();
		m_StateTimer.Active = true;
        m_LastCount         = -1;
    }
    private void OnExitLineUp2()
    {
		m_StateTimer.Active	= false;
    }
	
	private void OnExitLineUp3()
    {
		m_StateTimer.Active	= false;
		m_StateTimer2.Active= false;
    }

    /// <summary>
    /// A left-button release advances at once. Otherwise the state advances on its own after 7 s,
    /// and Time is reset to 0, so the callback repeats every 7 s if the state does not change.
    /// Timers do not advance on the frame of a tap. m_StateTimer2 refreshes the lineup focus every
    /// second.
    /// </summary>
    private void OnFUpdateLineUp()
    {
        if (Input.GetMouseButtonUp(0))  
        {
            m_SceneManager.OnCallBackLineUp();
        } else
        {
            m_StateTimer.Time		+= Time.deltaTime;
            m_StateTimer2.Time		+= Time.deltaTime;
            if(m_StateTimer.Time	> 7.0f)
                {
                    m_StateTimer.Time   = 0;
                    m_SceneManager.OnCallBackLineUp();
                }
            if(m_StateTimer2.Time	> 1f){
                m_StateTimer2.Time	= 0;
                m_SceneManager.m_HDLSceneManager.m_MainUI.SetFocusLineUp();
            }
        }
    }

    /// <summary>
    /// Same flow as the first lineup state, with a 3 s auto-advance.
    /// </summary>
    private void OnFUpdateLineUp2()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackLineUp2();
        } else
        {
            m_StateTimer.Time		+= Time.deltaTime;
			m_StateTimer2.Time		+= Time.deltaTime;
            if(m_StateTimer.Time	> 3.0f)
                {
                    m_StateTimer.Time   = 0;
                    m_SceneManager.OnCallBackLineUp2();
                }
			if(m_StateTimer2.Time	> 1f){
                m_StateTimer2.Time	= 0;
                m_SceneManager.m_HDLSceneManager.m_MainUI.SetFocusLineUp();
            }
        }
    }

    /// <summary>
    /// Same flow as the first lineup state, with a 2.5 s auto-advance.
    /// </summary>
    private void OnFUpdateLineUp3()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackLineUp3();
        } else
        {
            m_StateTimer.Time		+= Time.deltaTime;
			m_StateTimer2.Time		+= Time.deltaTime;
            if(m_StateTimer.Time	> 2.5f)
            {
                m_StateTimer.Time   = 0;
                m_SceneManager.OnCallBackLineUp3();
            }
			if(m_StateTimer2.Time	> 1f){
                m_StateTimer2.Time	= 0;
                m_SceneManager.m_HDLSceneManager.m_MainUI.SetFocusLineUp();
            }
        }
    }

    private void OnEnterDefencePosition()
    {
        m_SceneManager.OnEnterDefencePosition();
        m_StateTimer.Active = true;
        m_LastCount         = -1;
    }

    private void OnExitDefencePosition()
    {
        m_StateTimer.Active = false;
        m_SceneManager.OnExitDefencePosition();
    }

    /// <summary>
    /// Advances on a tap or after 5 s. Time is not reset after the timeout, so the callback repeats
    /// on every later frame until the state changes.
    /// </summary>
    private void OnFUpdateDefencePosition()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackDefencePosition();
        } else
        {
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 5.0f)
            {
                m_SceneManager.OnCallBackDefencePosition();
            }
        }
    }

    /// <summary>
    /// Any HD ball is destroyed on entry, so none remains while the batter walks in.
    /// </summary>
    private void OnEnterBatterAdmission()
    {
        m_SceneManager.OnEnterBatterAdmission();
        m_StateTimer.Active = true;
        m_LastCount = -1;
		m_SceneManager.DestroyHDBall();
    }

    private void OnExitBatterAdmission()
    {
        m_StateTimer.Active = false;
        m_SceneManager.OnExitBatterAdmission();
    }

    /// <summary>
    /// A tap counts only once Time passes 0.1 s. The timeout depends on the batter's last motion.
    /// For example, ePMT_B_STRETCH_2 gives 7.2 s, so the callback fires on the first frame after
    /// Time exceeds 7.2.
    /// </summary>
    private void OnFUpdateBatterAdmission()
    {
        if (Input.GetMouseButtonUp(0) && m_StateTimer.Time > 0.1f)
        {
            m_SceneManager.OnCallBackBatterAdmission();
        } else
        {
            m_StateTimer.Time   += Time.deltaTime;
			// For any motion other than the three stretch types, fEndamit stays 0, so the timeout
			// branch fires on the first frame that reaches this check.
			float fEndamit		= 0f;
			switch(m_SceneManager.m_PlayerBatter.GetMotionEvent().GetLastMotionType())
			{
				case PLAYER_MOTION_TYPE.ePMT_B_STRETCH:		fEndamit = 5.6f;	break;
				case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:	fEndamit = 7.2f;	break;
				case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3:	fEndamit = 10f;		break;
			}
			if (m_StateTimer.Time > fEndamit)
			{
				m_SceneManager.OnCallBackBatterAdmission();
			}
        }
    }

    private void OnEnterPitcherAdmission()
    {
        m_SceneManager.OnEnterPitcherAdmission();
        m_StateTimer.Active = true;
        m_LastCount = -1;
		m_SceneManager.DestroyHDBall();
    }

    private void OnExitPitcherAdmission()
    {
        m_StateTimer.Active = false;
        m_SceneManager.OnExitPitcherAdmission();
    }

    /// <summary>
    /// The 0.1 s guard ignores a release in the first frames of the state. After 5 s the callback
    /// fires on every frame until the state changes.
    /// </summary>
    private void OnFUpdatePitcherAdmission()
    {
        if (Input.GetMouseButtonUp(0) && m_StateTimer.Time > 0.1f)
        {
            m_SceneManager.OnCallBackPitcherAdmission();
        }
        else
        {
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 5.0f)
            {
                m_SceneManager.OnCallBackPitcherAdmission();
            }
        }
    }

    void OnEnterPrepare()
    {
        // Tutorial 11 is chosen when no base runners are on, and tutorial 12 otherwise.
        if(m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerCount() ==0)
            GlobalData.GetTutorialManager().ActiveTutorial(11, false);
        else
            GlobalData.GetTutorialManager().ActiveTutorial(12, false);


        // isBadRelease is still set from the previous pitch here, because only OnEnterVisual
        // clears it.
        if(isBadRelease)
            GlobalData.GetTutorialManager().ActivePitchingBadReleaseTutorial();
        
        isHit = false;
        m_SceneManager.OnEnterPrepare();
        SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
		// Setting the pitcher mode to NONE also hides the batting area through SetPitcherMode.
		SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_NONE);
		m_StateTimer.Active	= true;
        m_LastCount         = -1;
    }

    private void OnExitPrepare()
    {
		m_StateTimer.Active	= false;
		m_SceneManager.OnExitPrepare();
    }

    /// <summary>
    /// Time advances only while the formation menu is closed. This handler never requests a
    /// transition itself.
    /// </summary>
    private void OnFUpdatePrepare()
    {
		if(!m_SceneManager.m_HDLSceneManager.m_Minimap.IsFormationMenuOpen())
		{
			m_StateTimer.Time   += Time.deltaTime;
		}
    }

    private void OnEnterStealBase()
    {
        // Shows tutorial 9 and clears the hit flag, then resets player motions for the new pitch.
        GlobalData.GetTutorialManager().ActiveTutorial(9, false);
        isHit = false;
        m_SceneManager.ResetPlayerMotion();

        m_SceneManager.m_SceneUI.OnOffBatterGUI(true);
        m_SceneManager.m_SceneUI.SetActiveUIResultGroup(true);
        
        m_StateTimer.Active     = true;
        m_LastCount             = -1;

        GlobalData.DestroyThrowBall2();

        m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
        m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
		m_SceneManager.OnEnterStealBase();
		SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
		m_SceneManager.m_SceneUI.SetActiveBattingArea(true);
		// With auto tracking on, the hit indicator returns to the start position saved in
		// OnEnterThrowMotion. A zero vector is treated as "nothing saved yet" and leaves the
		// indicator where it is.
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking)
		{
			if(m_SceneManager.m_AutoTrackingStartPos != Vector3.zero)
			{
				m_SceneManager.m_SceneUI.SetHitIndicatorPosition((Vector2) m_SceneManager.m_AutoTrackingStartPos);
			}
		}
    }

    private void OnExitStealBase()
    {
        m_StateTimer.Active = false;
    }

    private void OnFUpdateStealBase()
    {
        m_StateTimer.Time   += Time.deltaTime;
    }

    private void OnEnterPrediction()
    {
		m_SceneManager.ActiveMainCamera();
		m_SceneManager.ResetPlayerMotion();

		// Only batter play turns the batter GUI on. Pitcher play changes nothing here.
		switch (m_SceneManager.m_HDLSceneManager.m_PlayType)
		{
            case PLAY_SCENE_TYPE.ePST_BATTER:       m_SceneManager.m_SceneUI.OnOffBatterGUI(true);      break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:      break;
		}

        m_StateTimer.Active = true;
        m_LastCount         = -1;

        GlobalData.DestroyThrowBall2();

        m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
        m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
		m_SceneManager.OnEnterPredict();
    }

    private void OnExitPrediction()
    {
        m_StateTimer.Active = false;
    }

    private void OnFUpdatePredict()
    {
        m_StateTimer.Time   += Time.deltaTime;
    }

    private void OnEnterThrowTiming()
    {
        m_SceneManager.OnEnterThrowTiming();
		
        m_StateTimer.Active = true;
        m_LastCount         = -1;
    }

    private void OnExitThrowTiming()
    {
        m_StateTimer.Active = false;
    }

    /// <summary>
    /// Pitcher-side release gauge. The UI turns elapsed time into a release grade, and that grade
    /// is stored every frame. The grade stored when the state is left is the one that ThrowMotion
    /// and Throw later read.
    /// </summary>
    private void OnFUpdateThrowTiming()
    {
        // The gauge is read with Time before this frame's delta is added, so the first frame
        // evaluates the gauge at the timer's starting value.
        BPLAYER_PITCH_RELEASE	ePitchRease	= m_SceneManager.m_SceneUI.UpdatePitchGauge(m_StateTimer.Time);
        m_SceneManager.SetPitchRelease(ePitchRease);
        m_SceneManager.m_HDLSceneManager.m_MainUI.UpdatePitchGauge(m_SceneManager.m_SceneUI.m_fPitchGaugeScaleValue);
        m_StateTimer.Time  += Time.deltaTime;
    }

    /// <summary>
    /// Batter play only starts the timer. Pitcher play goes through the release-gauge setup.
    /// </summary>
    private void OnEnterThrowCount()
    {
		m_SceneManager.DestroyHDBall();
		
        switch (m_SceneManager.m_HDLSceneManager.m_PlayType)
        {
		case PLAY_SCENE_TYPE.ePST_BATTER:       m_StateTimer.Active = true;              break;
	    case PLAY_SCENE_TYPE.ePST_PITCHER:      OnEnterThrowTiming();            break;
        }
        
    }

    /// <summary>
    /// DestroyHDBall runs on every frame of this state, not only on entry.
    /// </summary>
    private void OnFUpdateThrowCount()
    {
		m_SceneManager.DestroyHDBall();
		
        switch (m_SceneManager.m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_StateTimer.Time   += Time.deltaTime;
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                OnFUpdateThrowTiming();
                break;
        }        
    }

    /// <summary>
    /// The exit path mirrors the enter split: batter play stops the timer directly, and pitcher
    /// play goes through OnExitThrowTiming.
    /// </summary>
    private void OnExitThrowCount()
    {
        switch (m_SceneManager.m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:       m_StateTimer.Active     = false;    break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:      OnExitThrowTiming();                break;
        }        
    }

	/// <summary>
	/// Computes the pitch's final and halfway points on the spline, then sets up hit-indicator auto
	/// tracking. In batter play this happens only when auto tracking is on. In pitcher play the AI
	/// target is scattered around the final point by release quality.
	/// </summary>
	private void OnEnterThrowMotion()
	{
		m_SceneManager.m_HDLSceneManager.m_MainUI.ShowUI_ThrowMotion();
		m_SceneManager.StartThrowMotion();
		BALLDATA cBallData	= m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();
		// Both reference points get z = -1. The throw update also forces the ball position to z =
		// -1, so its distance checks compare points in one plane.
		m_SceneManager.m_PitchFinalPos	= m_SceneManager.m_Spline.FindPosition(cBallData.GetZeroPosTime(m_SceneManager.m_Spline.GetRatio()));
		m_SceneManager.m_PitchFinalPos.z= -1.0f;
		m_SceneManager.m_PitchHalfPos	= m_SceneManager.m_Spline.FindPosition(0.5f);
		m_SceneManager.m_PitchHalfPos.z	= -1.0f;

		float fBatterContactLR	= 0f;
		// Contact is taken against the pitcher's hand: a left-handed pitcher uses BatterContactL.
		if(m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand())
			fBatterContactLR = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactL();
		else
			fBatterContactLR = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactR();

		switch(m_SceneManager.m_HDLSceneManager.m_PlayType)
		{
			case PLAY_SCENE_TYPE.ePST_BATTER:
				bool bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking;
				if(bAutoTracking)
				{
					m_SceneManager.m_fAutoTrackingSpeed	= GameRule.GetAutoTrackingSpeed(fBatterContactLR);

					// The current indicator position is saved here. OnEnterStealBase restores the
					// indicator to it later.
					m_SceneManager.m_AutoTrackingStartPos = (Vector3)m_SceneManager.m_SceneUI.GetHitIndicatorPosition();
					// The target depends on where the indicator starts: inside the contact box,
					// inside the extended box, or outside both. GameRule gives a different aim for
					// each case.
					if(GameRule.CheckContactBoxInside(fBatterContactLR, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_SceneUI.GetHitIndicatorPosition()))
					{
						m_SceneManager.m_AutoTrackingTargetPos	= (Vector3)GameRule.GetAutoTrackingPos(fBatterContactLR, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX);
					}else if(GameRule.CheckContactBoxExtInside(fBatterContactLR, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_SceneUI.GetHitIndicatorPosition()))
					{
						m_SceneManager.m_AutoTrackingTargetPos	= (Vector3)GameRule.GetAutoTrackingPos(fBatterContactLR, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX);
					}else{
						m_SceneManager.m_AutoTrackingTargetPos	= (Vector3)GameRule.GetAutoTrackingPos(fBatterContactLR, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX);
					}
				}
			break;

			case PLAY_SCENE_TYPE.ePST_PITCHER:
				float fSZoneWidth	= m_SceneManager.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
				float fSZoneHeight	= m_SceneManager.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
				
				m_SceneManager.m_fAutoTrackingSpeed	= GameRule.GetAutoTrackingSpeed(fBatterContactLR);

				// The AI tracking starts at x = 0, at height fSZoneHeight plus half of
				// fSZoneWidth.
				m_SceneManager.m_AutoTrackingStartPos	= new Vector3(0, fSZoneHeight+(fSZoneWidth / 2.0f), 0);
				m_SceneManager.m_AutoTrackingCurrPos	= m_SceneManager.m_AutoTrackingStartPos;


				BGlobalConstTBL pGCTBL = m_SceneManager.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
				float fRandomValue = 0f;
				switch(m_SceneManager.GetCurPitchRelease())
				{
					case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:fRandomValue = pGCTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_BAD);		break;
					case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:fRandomValue = pGCTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_NORMAL);break;
					case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:fRandomValue = pGCTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_GOOD);	break;
					case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:fRandomValue = pGCTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfHit_Focus_PERFECT);break;
				}
				// The offset is uniform in [-v, v] on each axis. For v = 0.1, Random.Range(0, 0.2)
				// - 0.1 lies in [-0.1, 0.1]. A release grade outside the four listed cases leaves
				// v = 0, so the target is exactly the final point.
				float fRandomX =  UnityEngine.Random.Range(0, fRandomValue * 2) - fRandomValue;
				float fRandomY =  UnityEngine.Random.Range(0, fRandomValue * 2) - fRandomValue;
				Vector3 vRandomVector = new Vector3(fRandomX, fRandomY, 0f);
				m_SceneManager.m_AutoTrackingTargetPos	= m_SceneManager.m_PitchFinalPos + vRandomVector;
				
				// ThrowDelay is scheduled by name one second later through Unity's Invoke, so the
				// target method must keep that exact name.
				m_SceneManager.m_HDLSceneManager.Invoke("ThrowDelay", 1f);
			break;
		}
	}
	
	private void OnEnterThrow()
	{
        m_StateTimer.Active = true;
        isHit               = false;
		
		// The hitter pose depends on the mode set before the pitch. Bunt mode gets the bunt-ready
		// pose.
		if(m_eCurHitterMode == HDLS_HITTER_MODE.eHDLS_HM_BUNT)
	       m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_READY, false);
		else
	       m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_READY, false);
        
        m_SceneManager.m_SceneUI.SetPerfect(false);
        // Release grade decides the visible aids. BAD shows picker and gauge, NORMAL only the
        // picker, GOOD only the gauge, and PERFECT the perfect gauge plus a sound.
        switch (m_SceneManager.GetCurPitchRelease())
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:          m_SceneManager.m_SceneUI.SetActiveStrikePicker(true);m_SceneManager.m_SceneUI.SetActiveStrikeGauge(true);         break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:       m_SceneManager.m_SceneUI.SetActiveStrikePicker(true);                                                              break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:         m_SceneManager.m_SceneUI.SetActiveStrikeGauge(true);                                                               break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:      m_SceneManager.m_SceneUI.SetActiveStrikeGaugePerfect(true);
                                                                  GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_DEFENCETHROW);                                             break;
        }
		
		// In hard league mode picker and gauge are hidden after the switch, whatever the release
		// grade. PERFECT's perfect gauge is not touched.
		if(GlobalData.g_bLeagueMode && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel == LEAGUE_LEVEL.eLL_HARD)
		{	
			m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
			m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
		}
        
        // A moving picker starts at an offset from the final point in batter play, or at
        // m_PitchPos in pitcher play. The per-frame throw update then slides it onto the final
        // point. A fixed picker goes straight to the final point.
        if (!IsFixedStrikePicker()) 
        {             
	        if(m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
	        {
	            float fBallTypeSate		= GameRule.GetBallTypeSate(m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID());
	            Vector2 vStrikePickerPos= GameRule.GetPitchStartPosValue(m_SceneManager.GetCurrBallTypeID(), fBallTypeSate); 
	            Vector3 vPickerPos		= new Vector3(vStrikePickerPos.x, vStrikePickerPos.y, m_SceneManager.m_PitchPos.z);  
	            Vector3 vResultPickerPos= m_SceneManager.m_PitchFinalPos + vPickerPos;
        
	            m_SceneManager.m_SceneUI.SetStrikePickerPosition(vResultPickerPos);
	            m_SceneManager.m_SceneUI.SetStrikeGaugePosition(vResultPickerPos);
	        }
	        else
	        {
	            m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchPos);
	            m_SceneManager.m_SceneUI.SetStrikeGaugePosition(m_SceneManager.m_PitchPos);
	        }
        }else
        {
            m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchFinalPos);
            m_SceneManager.m_SceneUI.SetStrikeGaugePosition(m_SceneManager.m_PitchFinalPos);
        }

		m_SceneManager.OnEnterThrow();
	}
	
	/// <summary>
	/// Called only while Time &lt; m_fSecPrtMeter, so fRate stays in [0, 1). Each frame it moves
	/// the ball along the spline, checks for a hit-by-pitch, steers the hit indicator, and updates
	/// the strike picker or the gauge.
	/// </summary>
	private void UpdateThrowBatter_Update()
	{
		// For example, with m_fSecPrtMeter = 0.5 and Time = 0.3, fRate = 0.6, and the ball is
		// placed 60% along the spline.
		float	fRate		= m_StateTimer.Time /m_SceneManager.m_fSecPrtMeter;
		Vector3	vPitchPos	= m_SceneManager.m_Spline.FindPosition(fRate);
		
		if(GlobalData.GetPitcherThrowBall() != null)
		{
			GlobalData.GetPitcherThrowBall().transform.position = vPitchPos;

			bool bDeadBall = false;
	        // A hit-by-pitch is flagged once the ball's z falls below the dead-ball position's z.
	        // The request only enqueues, so the rest of this frame is skipped, and the state
	        // changes at the next Update.
	        if (m_SceneManager.CheckDeadBall() && !isHit)
	        {
	            Vector3 vPos = m_SceneManager.GetDeadBallPos();
	            if (vPos.z > vPitchPos.z)
	            {
	                bDeadBall = true;
	            }
	        }

			if(bDeadBall)
			{
	            SetSceneState((int)PITCHER_SCENESTATE.ePS_DEAD_BALL);
	            return;
			}

			if(!isHit && m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
			{
				if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking)
				{
					Vector3 vCurPos = (Vector3) m_SceneManager.m_SceneUI.GetHitIndicatorPosition();
					float fDistance	= Vector3.Distance(m_SceneManager.m_AutoTrackingTargetPos, vCurPos);
					// Within 0.01 the indicator snaps onto the target. Otherwise it steps toward
					// it at m_fAutoTrackingSpeed per 1/60 s, scaled by deltaTime.
					if(fDistance > 0.01f)
					{
						Vector3 vDir	= m_SceneManager.m_AutoTrackingTargetPos - vCurPos;
						vDir.Normalize();
						Vector3 vResultPos = vCurPos + (vDir * m_SceneManager.m_fAutoTrackingSpeed * Time.deltaTime*60f);
						m_SceneManager.m_SceneUI.SetHitIndicatorPosition((Vector2)vResultPos);
					}else{
						m_SceneManager.m_SceneUI.SetHitIndicatorPosition((Vector2)m_SceneManager.m_AutoTrackingTargetPos);
					}
				}
			}
			
			if (!IsFixedStrikePicker()) 
			{ 
				// The picker moves only in the second half of the flight and before fOutTime. The
				// fraction is 1 - currDist/totalDist, measured from the final point. With
				// totalDist = 2 and currDist = 0.5 it is 0.75, so the picker has covered 75% of
				// the way from its offset start to the final point.
				if(fRate > 0.5f)
				{
					BALLDATA	cBallData	= m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();
					if(fRate < cBallData.fOutTime)
					{
						Vector3 vCalcVector;
						vCalcVector			= vPitchPos;
						vCalcVector.z		= -1.0f;
            
						float fBallTypeSate	= GameRule.GetBallTypeSate(m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID());
						Vector2 vStrikePickerPos	= GameRule.GetPitchStartPosValue(m_SceneManager.GetCurrBallTypeID(), fBallTypeSate); 
						Vector3 vPickerPos			= new Vector3(vStrikePickerPos.x, vStrikePickerPos.y, m_SceneManager.m_PitchPos.z);  
						Vector3 vResultPickerPos	= m_SceneManager.m_PitchFinalPos + vPickerPos;
						
						// This equals the negated picker offset, so vResultPickerPos + vRPos runs
						// from the offset start (fraction 0) to m_PitchFinalPos (fraction 1).
						Vector3 vCalcSub	= m_SceneManager.m_PitchFinalPos - vResultPickerPos;
						
						float fTotalDist	= Vector3.Distance(m_SceneManager.m_PitchFinalPos, m_SceneManager.m_PitchHalfPos);
						float fCurrDist		= Vector3.Distance(m_SceneManager.m_PitchFinalPos, vCalcVector);

						Vector3 vRPos		= vCalcSub * (1.0f - (fCurrDist / fTotalDist));

						m_SceneManager.m_SceneUI.SetStrikePickerPosition(vResultPickerPos + vRPos);
						m_SceneManager.m_SceneUI.SetStrikeGaugePosition(vResultPickerPos + vRPos);
					}
				}
			} else 
			{
				// The fixed gauge shrinks linearly from 0.5 at release toward 0.1 at arrival. At
				// fRate = 0.5 it is 0.5 - 0.2 = 0.3.
				float fCurrRate	= 0.5f - (fRate * 0.4f);
				m_SceneManager.m_SceneUI.UpdateStrikeGauge(fCurrRate);
			}
		}
		
		// A GOOD release pins the gauge at 0.1 on every frame. This check runs even when no throw
		// ball exists.
		if (m_SceneManager.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD)
		{
			m_SceneManager.m_SceneUI.UpdateStrikeGauge(0.1f);
		}
	}
	
	/// <summary>
	/// Runs when the flight time is used up. It leaves only the picker visible, snaps a moving
	/// picker onto the final point, removes the ball, plays the catch sound and requests
	/// ePS_THROWEND.
	/// </summary>
	private void UpdateThrowBatter_End()
	{
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
		m_SceneManager.m_SceneUI.SetActiveStrikePicker(true);
		
		if(!IsFixedStrikePicker()) 
			m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchFinalPos);
	             
		GlobalData.DestroyPitcherThrowBall();
		
		GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_CATCHER_CATCH);
		SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWEND);
	}

	/// <summary>
	/// Pitcher-side counterpart of the batter flight update. It also advances the AI's tracking
	/// point and lets the AI bunt or swing once the ball is close enough.
	/// </summary>
	private void UpdateThrowPitcher_Update()
	{
		float	fRate		= m_StateTimer.Time /m_SceneManager.m_fSecPrtMeter;
		Vector3	vPitchPos	= m_SceneManager.m_Spline.FindPosition(fRate);

		if(GlobalData.GetPitcherThrowBall() != null)
		{
			GlobalData.GetPitcherThrowBall().transform.position = vPitchPos;
			// The absolute z-gap between the ball and a point one unit short of the configured
			// throw distance. It grows as the ball travels, and it is compared with m_fAIHitTime
			// below.
			float fCurrZ		= Utility.FABS(vPitchPos.z - (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));


			bool bDeadBall = false;
	        if (m_SceneManager.CheckDeadBall() && !isHit)
	        {
	            Vector3 vPos = m_SceneManager.GetDeadBallPos();
	            if (vPos.z > vPitchPos.z)
	            {
	                bDeadBall = true;
	            }
	        }

			if(bDeadBall)
			{
	            SetSceneState((int)PITCHER_SCENESTATE.ePS_DEAD_BALL);
	            return;
			}


			Vector3 vCurPos = m_SceneManager.m_AutoTrackingCurrPos;
			Vector3 vDestPos = m_SceneManager.m_AutoTrackingTargetPos;
			vCurPos.z = vDestPos.z = 0f;
			Vector3 vDir	= vDestPos - vCurPos;
			// The z components are zeroed, so tracking happens only in x and y. When current and
			// target coincide, Unity's Normalize gives a zero vector and the point stays put.
			vDir.Normalize();
			m_SceneManager.m_AutoTrackingCurrPos = vCurPos + (vDir * m_SceneManager.m_fAutoTrackingSpeed * Time.deltaTime*60f);


			if (!IsFixedStrikePicker()) {
				if(fRate > 0.5f)
				{
					BALLDATA	cBallData	= m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();
					if(fRate < cBallData.fOutTime)
					{
						Vector3 vCalcVector;
						vCalcVector			= vPitchPos;
						vCalcVector.z		= -1.0f;
            
						// Unlike the batter side, the moving picker here slides from m_PitchPos to
						// m_PitchFinalPos, using the same distance fraction.
						Vector3 vResultPickerPos2	= m_SceneManager.m_PitchFinalPos - m_SceneManager.m_PitchPos;
						float fTotalDist	= Vector3.Distance(m_SceneManager.m_PitchFinalPos, m_SceneManager.m_PitchHalfPos);
						float fCurrDist		= Vector3.Distance(m_SceneManager.m_PitchFinalPos, vCalcVector);
						Vector3 vRPos		= vResultPickerPos2 * (1.0f - (fCurrDist / fTotalDist));						
						m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchPos + vRPos);
						m_SceneManager.m_SceneUI.SetStrikeGaugePosition(m_SceneManager.m_PitchPos + vRPos);
					}
				}
			} else {
				float fCurrRate	= 0.5f - (fRate * 0.4f);
				m_SceneManager.m_SceneUI.UpdateStrikeGauge(fCurrRate);
			}
			
			if (m_SceneManager.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD)
			{
				m_SceneManager.m_SceneUI.UpdateStrikeGauge(0.1f);
			}
            
            // Once the gap passes m_fAIHitTime, the AI tries a bunt when m_bAIProcessBunt is set,
            // or else a swing. This check repeats every frame until something changes the state. A
            // successful OnHitAI clears Active on the state timer.
            if(fCurrZ > m_SceneManager.m_fAIHitTime){
                if(m_SceneManager.m_bAIProcessBunt)
                {
                    m_SceneManager.OnBuntByAI();
                }else if (m_SceneManager.OnHitAI()) {
					m_StateTimer.Active = false;
                }
            }
		}
	}
    
    private void UpdateThrowPitcher_End()
    {
        m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
        m_SceneManager.m_SceneUI.SetActiveStrikePicker(true);
        
        if(!IsFixedStrikePicker()) 
            m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchFinalPos);

        m_StateTimer.Active = false;
        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_CATCHER_CATCH);
        SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWEND);
		GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_SELECT_PITCH, 1, true);
    }
	
	/// <summary>
	/// Time advances before the comparison. The first frame on which it reaches m_fSecPrtMeter runs
	/// the end step instead of the flight update.
	/// </summary>
	private void OnFUpdateThrow()
    {
        switch (m_SceneManager.m_HDLSceneManager.m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                m_StateTimer.Time       += Time.deltaTime;
                
                if (m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter)
                {
					UpdateThrowBatter_Update();
                    
                } else    // done 
                {
					UpdateThrowBatter_End();
                }
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                m_StateTimer.Time += Time.deltaTime;
                if (m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter) 
                {
					UpdateThrowPitcher_Update();
                }
                else 
                {
                    UpdateThrowPitcher_End();
                    // The end step has queued ePS_THROWEND, so nothing else runs for this state
                    // this frame.
                    return;
                }
                break;
        }
    }
	
	/// <summary>
	/// Scene cleanup and the pitch-release reset run first, and only then is the timer stopped.
	/// </summary>
	private void OnExitThrow()
    {
        m_SceneManager.OnExitThrow();
        m_SceneManager.DeactivePitcherReleaseState();
		m_StateTimer.Active = false;
    }

    private void OnEnterThrowEnd()
	{
		m_StateTimer.Active = true;
		// GameRule derives the swing side from the pitch's final x and the batter's handedness.
		// Only eBP_INSIDE picks the second cancel motion.
		BALL_POS eBallPos = GameRule.GetHutSwingType(m_SceneManager.m_PitchFinalPos.x, m_SceneManager.m_PlayerBatter.IsLeftHitter());
		GlobalData.DestroyPitcherThrowBall();

		// Batter reactions play only when the pitch was not hit and the last batter motion is not
		// a hit motion.
		if(!isHit)
		{
			MotionEvent cMotionEvent = m_SceneManager.m_PlayerBatter.GetMotionEvent();
			if(cMotionEvent.GetLastMotionType() != PLAYER_MOTION_TYPE.ePMT_B_HIT)
			{
				if(m_SceneManager.IsBallInStrikeZone())
				{
					// When the strike count reads 2 on a pitch in the zone, the batter plays the
					// check-out motion instead of a cancel motion. No batter-camera switch is
					// scheduled in that case.
					if(m_SceneManager.m_HDLSceneManager.GetStrikeCount() == 2)
					{
						m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_CHECK_OUT, false);
					}
					else
					{
						if(eBallPos == BALL_POS.eBP_INSIDE)
						{
							m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false);
							m_SceneManager.CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2;
						}
						else
						{
							m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_CANCEL, false);
							m_SceneManager.CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_CANCEL;
						}
						// The batter camera switches 0.8 s later, resolved by method name through
						// Invoke.
						m_SceneManager.m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
					}
				}
				else if(m_SceneManager.m_HDLSceneManager.GetBallCount() == 3)
				{
					// When the ball count reads 3 on a pitch outside the zone, the four-ball
					// motion and camera play, and the picker is hidden.
					m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL, false);
					m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
					m_SceneManager.ActiveFourBallCamera();
				}
				else
				{
					if(eBallPos == BALL_POS.eBP_INSIDE)
					{
						m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false);
						m_SceneManager.CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2;
					}
					else
					{
						m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_CANCEL, false);
						m_SceneManager.CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_CANCEL;
					}
					m_SceneManager.m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
				}
			}
		}

		m_SceneManager.OnEnterThrowEnd();
	}

	/// <summary>
	/// Waits 1 s by default, then requests ePS_CALC_PITCHING once. Outside a strikeout inning
	/// change, the batter's last motion lengthens the wait. For example, ePMT_B_CHECK_OUT waits 5 s
	/// and ePMT_B_SWING_OUT waits 3.1 s.
	/// </summary>
	private void OnFUpdateThrowEnd()
	{
		if(m_StateTimer.Active)
		{
	        m_StateTimer.Time       += Time.deltaTime;

	        float fWaiting = 1.0f;

	        if (!m_SceneManager.m_bStrikeOutInningChange)
	        {
	            switch (m_SceneManager.m_PlayerBatter.GetMotionEvent().GetLastMotionType())
	            {
	                case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT:           fWaiting = 3.1f;      break;
	                case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2:         fWaiting = 1.5f;      break;
	                case PLAYER_MOTION_TYPE.ePMT_B_CHECK_OUT:           fWaiting = 5.0f;      break;
	            }
	        }

            if (m_StateTimer.Time > fWaiting)
            {
                m_StateTimer.Active = false;
                SetSceneState((int)PITCHER_SCENESTATE.ePS_CALC_PITCHING);
            }
		}
	}

    private void OnExitThrowEnd()
    {
        m_StateTimer.Active = false;
    }

    private void OnEnterFoulBall()
    {
        // While the camera is tracing the ball, the timer waits for the ball to land. Otherwise
        // the timer starts at once.
        if (m_SceneManager.m_CameraManager.IsTraceBall())
        {
            m_StateTimer.Active = false;
        } else {
            m_StateTimer.Active = true;
        }
    }

    private void OnFUpdateFoulBall()
    {
        BallPhysics3 pFollowBall = GlobalData.GetBallPhysic();
        if (pFollowBall != null)
        {
            // The landing branch runs once, because it requires an inactive timer and then
            // activates it.
            if (m_StateTimer.Active == false && pFollowBall.IsImpacted())
            {
                m_SceneManager.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_FOUL_CALL, false);
                m_StateTimer.Active = true;
				// The foul flag ensures the foul banner and sound play once, whether they are
				// triggered by the landing or by the 1 s fallback below.
				if(!m_SceneManager.m_HDLSceneManager.m_HDLSceneFlagData.IsFlagFoul())
				{
					m_SceneManager.m_HDLSceneManager.m_HDLSceneFlagData.SetFlagFoul();
					m_SceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOUL);
			        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_FOUL);
				}
                m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().m_DefenseTeam.InitStopAI(null);
				// Balls whose first impact is on the stand, cement or stadium mesh are all
				// destroyed.
				MESH_ATTRIBUTE eMmatr = pFollowBall.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT).GetImapctMeshAttribute();
				if(eMmatr == MESH_ATTRIBUTE.eMATTR_HD_STAND || eMmatr == MESH_ATTRIBUTE.eMATTR_HD_CEMENT || eMmatr == MESH_ATTRIBUTE.eMATTR_OT_STADIUM )
					GlobalData.DestroyAllBall();
            }
        }

		if(m_StateTimer.Active)
		{
			m_StateTimer.Time += Time.deltaTime;
            
			
			// Covers the path where the camera did not trace the ball. The banner then appears
			// after 1 s of timer time.
			if(m_StateTimer.Time > 1.0f && !m_SceneManager.m_HDLSceneManager.m_HDLSceneFlagData.IsFlagFoul()){
				m_SceneManager.m_HDLSceneManager.m_HDLSceneFlagData.SetFlagFoul();
				m_SceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOUL);
		        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_FOUL);
			}
            
			// After 2.5 s the callback fires once, because Active is cleared first.
			if(m_StateTimer.Time > 2.5f && m_StateTimer.Active)
			{
				m_StateTimer.Active = false;
                m_SceneManager.OnCallBackFoulBall();
			}
		}
    }

    private void OnEnterScore()
    {
        m_SceneManager.OnEnterScore();
        m_StateTimer.Active = true;
        m_LastCount         = -1;
    }

    /// <summary>
    /// Advances on a tap or after 3 s. Time is not reset, so the callback repeats each frame until
    /// the state changes.
    /// </summary>
    private void OnFUpdateScore()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackScore();
        } else
        {
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 3.0f)
            {
                m_SceneManager.OnCallBackScore();
            }
        }
    }

    private void OnExitScore()
    {
        m_StateTimer.Active = false;
        m_SceneManager.OnExitScore();
    }

    private void OnEnterBallDead()
    {
        m_StateTimer.Active = true;
    }

    /// <summary>
    /// After 1 s the callback fires once, because Active is cleared first.
    /// </summary>
    private void OnFUpdateBallDead()
    {
        if (m_StateTimer.Active)
        {
            m_StateTimer.Time += Time.deltaTime;

            if (m_StateTimer.Time > 1.0f)
            {
                m_StateTimer.Active     = false;
                m_SceneManager.OnCallBackBallDead();
            }    
        }
    }

    private void OnEnterUserControlWait()
    {

        m_StateTimer.Active = true;
        m_SkipTimer.Active  = true;
        // The control-wait UI is skipped while the home-run camera is active.
        if (!m_SceneManager.m_CameraManager.IsHomeRunCamera())                    // update UserControlWait GUI if current camera is not home run camera
        {
            m_SceneManager.m_HDLSceneManager.m_MainUI.ShowUI_ControlWait();
        }
    }

    /// <summary>
    /// The wait ends in one of two ways: 10 s with a hit ball present, or g_UserControlWaitTime on
    /// the main timer. On either, it starts scoring if runners have reached home and there are not
    /// yet 3 outs, and otherwise calls back.
    /// </summary>
    private void OnFUpdateUserControlWait()
    {
        if (m_StateTimer.Active)
        {
            if (m_SkipTimer.Active)
            {
                // If no hit ball exists, the skip timer stops for the rest of this wait, and only
                // the main timeout can end it.
                if (GlobalData.GetSMHitBall() == null)
                {
                    m_SkipTimer.Active  = false;
                }
                else
                {
                    m_SkipTimer.Time    += Time.deltaTime;
                    if (m_SkipTimer.Time > 10.0f)
                    {
                        m_StateTimer.Active = false;
                        m_SkipTimer.Active  = false;

                        if (m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() !=0 &&
                            m_SceneManager.m_HDLSceneManager.GetOutCount() != 3)
                        {
                            m_SceneManager.StartScore();
                        } else
                        {

                            m_SceneManager.OnCallBackUserControlWait();
                        }
                    }
                }
            }

            // While the scene manager reports a reset, the main timer is held at 0, so the wait
            // time counts only from the last reset.
            if (m_SceneManager.m_HDLSceneManager.IsUserControlTimeReset())
            {
                m_StateTimer.Time = 0.0f;
            } else
            {
                m_StateTimer.Time += Time.deltaTime;
                if (m_StateTimer.Time > GlobalData.g_UserControlWaitTime)
                {
                    m_StateTimer.Active = false;
                    m_SkipTimer.Active = false;

                    if (m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() != 0 &&
                        m_SceneManager.m_HDLSceneManager.GetOutCount() != 3)
                    {
                        m_SceneManager.StartScore();
                    } else
                    {

                        m_SceneManager.OnCallBackUserControlWait();
                    }
                    

                }
            }
        }
    }

    private void OnEnterVisual()
    {
		// Clearing this means the next Prepare shows the bad-release tutorial only if a later
		// pitch sets the flag again.
		isBadRelease = false;
        m_StateTimer.Active = true;
        m_SceneManager.OnEnterVisual();
    }

    /// <summary>
    /// Advances once, on a tap or after 5 s. Active is cleared first, so the callback cannot
    /// repeat.
    /// </summary>
    private void OnFUpdateVisual()
    {
        if (m_StateTimer.Active)
        {
            if(Input.GetMouseButtonUp(0))
            {
                m_StateTimer.Active     = false;
                m_SceneManager.OnCallBackVisual();
                return;
            }
            
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 5.0f)
            {
                m_StateTimer.Active     = false;
                m_SceneManager.OnCallBackVisual();
            }
        }
    }

    private void OnEnterCalcPitching()
    {
        // Only this enter handler zeroes Time, so the 10 s check in the calc-pitching update
        // counts from this state's start.
        m_StateTimer.Time    = 0.0f;
        m_SceneManager.OnEnterCalcPitching();
    }

    private void OnEnterCalcOut()
    {
        m_SceneManager.OnEnterCalcOut();
    }

    private void OnEnterTurnEnd()
    {
        m_StateTimer.Active = true;
        m_SceneManager.OnEnterTurnEnd();
    }
    private void OnExitTurnEnd()
    {
        m_SceneManager.OnLeaveTurnEnd();
    }
    private void OnFUpdateTurnEnd()
    {
        if(m_StateTimer.Active)
        {
            m_StateTimer.Time += Time.deltaTime;
            // After g_TurnEndTime the callback fires once, because Active is cleared first.
            if (m_StateTimer.Time > GlobalData.g_TurnEndTime)
            {
                m_StateTimer.Active = false;
                m_SceneManager.OnCallBackTurnEnd();
            }
        }
    }

    private void OnEnterGameResult()
    {
        m_SceneManager.OnEnterGameResult();
    }

    /// <summary>
    /// Each tap clears the player cache, unloads unused assets and forces a garbage collection
    /// before pushing a result scene. League mode takes precedence over network battle mode, and
    /// match day is the fallback.
    /// </summary>
    private void OnFUpdateGameResult()
    {
        if (Input.GetMouseButtonUp(0))
        {
            GlobalData.GetPlayerCacheManager().ClearAll();
            Resources.UnloadUnusedAssets();
            System.GC.Collect();

            if(GlobalData.g_bLeagueMode)
                GlobalData.GetLevelManager().PushScene(GameScene.LeagueMatchResultScene, true);
            else if(GlobalData.g_bNetworkBattleMode)
                GlobalData.GetLevelManager().PushScene(GameScene.BattleMode_ResultScene, true);
            else
                GlobalData.GetLevelManager().PushScene(GameScene.MatchDay_ResultScene, true);

        }
    }

    private void OnEnterBuntOut()
    {
        m_StateTimer.Active = true;
    }

    /// <summary>
    /// Between 0.8 s and 1.5 s the OUT result is re-shown every frame. At 1.5 s the callback fires
    /// once.
    /// </summary>
    private void OnFUpdateBuntOut()
    {
        if (m_StateTimer.Active)
        {
            m_StateTimer.Time += Time.deltaTime;

            if (m_StateTimer.Time > 0.8f)
            {
                m_SceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_OUT);
            }

            if (m_StateTimer.Time > 1.5f)
            {
                m_StateTimer.Active     = false;
                m_SceneManager.OnCallBackBuntOut();
            }    
        }
    }

    private void OnEnterGround()
    {
        m_SceneManager.OnEnterGround();

        m_StateTimer.Active = true;
        m_LastCount         = -1;
    }

    private void OnExitGround()
    {
        // Stops the timer and then hands exit to the scene manager's OnExitLineUp.
        m_StateTimer.Active = false;
        m_SceneManager.OnExitLineUp();
    }

    /// <summary>
    /// Advances on a tap or after 5 s, without resetting Time, so the callback repeats each frame
    /// until the state changes.
    /// </summary>
    private void OnFUpdateGround()
    {
        if (Input.GetMouseButtonUp(0))
        {
            m_SceneManager.OnCallBackGround();
        } else
        {
            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 5.0f)
            {
                m_SceneManager.OnCallBackGround();
            }
        }
    }

    private void OnEnterDeadBall()
    {
        // The pitched ball is removed and three hit-by-pitch sounds play before the scene
        // manager's dead-ball setup.
        GlobalData.DestroyPitcherThrowBall();
        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HITBYPITCH);
		GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_HITBYPITCH2);
        GlobalData.GetIngameSoundMgr().PlaySound(GAME_SOUND.eGS_PAIN);
        m_SceneManager.OnEnterDeadBall();
        m_StateTimer.Active = true;
    }

    /// <summary>
    /// Time advances whether or not the timer is active. After 5 s the callback repeats each frame
    /// until the state changes.
    /// </summary>
    private void OnFUpdateDeadBall()
    {
        m_StateTimer.Time += Time.deltaTime;
        if (m_StateTimer.Time > 5.0f)
        {
            m_SceneManager.OnCallBackDeadBall();
        }
    }
    
    private void OnExitDeadBall()
    {
        
    }

    private void OnEnterHomeRunScene()
    {
        m_SceneManager.OnEnterHomeRunScene();
    }

    private void OnExitHomeRunScene()
    {
        m_SceneManager.OnExitHomeRunScene();
    }

    /// <summary>
    /// No per-frame work here, so leaving this state relies entirely on some other SetSceneState
    /// request.
    /// </summary>
    private void OnFUpdateHomeRunScene()
    {

    }

    private void OnEnterInningChangeDelay()
    {
        m_StateTimer.Active = true;
        m_SceneManager.OnInningChangeDelay();
    }

    /// <summary>
    /// Requests ePS_VISUAL after 1.5 s, or on the first frame if this is not a strikeout inning
    /// change. That is the only request SetSceneState accepts while in this state.
    /// </summary>
    private void OnFUpdatetInningChangeDelay()
    {
        m_StateTimer.Time += Time.deltaTime;
        if (m_StateTimer.Time > 1.5f || !m_SceneManager.m_bStrikeOutInningChange)
        {
            m_StateTimer.Time = 0f;
            SetSceneState((int)PITCHER_SCENESTATE.ePS_VISUAL);
        }
    }

    /// <summary>
    /// With the ball count at 4 this handler does nothing, and Time stops. Otherwise Time always
    /// advances, but the scene restarts only when the pitcher's last motion is one of the three
    /// return motions and Time exceeds 10 s. For example, if the return motion is playing at 12 s,
    /// the restart happens on that frame and Time goes back to 0.
    /// </summary>
    private void OnFUpdateCalcPitching()
    {
        if(m_SceneManager.m_HDLSceneManager.GetBallCount() == 4)
            return;
        
        m_StateTimer.Time += Time.deltaTime;
        PLAYER_MOTION_TYPE eMotionType = m_SceneManager.m_PlayerPitcher.GetMotionEvent().GetLastMotionType();
        if (eMotionType == PLAYER_MOTION_TYPE.ePMT_P_RETURN 
            || eMotionType == PLAYER_MOTION_TYPE.ePMT_P_RETURN_2
            || eMotionType == PLAYER_MOTION_TYPE.ePMT_P_RETURN_3)
        {
            if (m_StateTimer.Time > 10.0f)
            {
                m_StateTimer.Time = 0f;
                m_SceneManager.m_HDLSceneManager.StartScene();
            }
        }
    }
}
